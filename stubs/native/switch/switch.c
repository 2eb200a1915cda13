/* Stand-in for the switch (a device): answers on the given adapter as an active switch, over a raw
 * AF_PACKET socket with the frame layout of frame.h. Register 0x1610 (status) reads 0x30 (active),
 * other registers 0; erase and start are answered as done; each write in sequence is kept and
 * answered with the next expected sequence id, the running byte sum and ack id 1 once all bytes
 * announced by start have arrived. The received image (announced size) is then written to <file>.
 * Usage: switch-standin <adapter> <file>; prints "ready" once it listens, runs until killed. */
#include "../frame.h"
#include <arpa/inet.h>
#include <linux/if_packet.h>
#include <net/if.h>
#include <stdio.h>
#include <stdlib.h>
#include <sys/socket.h>

#define REG_SW_STATUS 0x1610

int main(int argc, char **argv)
{
    if (argc != 3)
    {
        fprintf(stderr, "usage: %s <adapter> <file>\n", argv[0]);
        return 2;
    }
    struct sockaddr_ll addr = { .sll_family = AF_PACKET, .sll_protocol = htons(FRAME_ETHERTYPE),
                                .sll_ifindex = if_nametoindex(argv[1]) };
    struct packet_mreq promisc = { .mr_ifindex = addr.sll_ifindex, .mr_type = PACKET_MR_PROMISC };
    int fd = socket(AF_PACKET, SOCK_RAW, htons(FRAME_ETHERTYPE));
    if (fd < 0 || addr.sll_ifindex == 0 || bind(fd, (struct sockaddr *)&addr, sizeof addr) < 0
        || setsockopt(fd, SOL_PACKET, PACKET_ADD_MEMBERSHIP, &promisc, sizeof promisc) < 0)
    {
        perror(argv[1]);
        return 1;
    }
    printf("ready\n");
    fflush(stdout);

    uint8_t in[2048], out[FRAME_MIN];
    uint8_t *image = NULL;
    uint32_t size = 0, received = 0, sum = 0, nextSeq = 1;
    for (;;)
    {
        ssize_t n = recv(fd, in, sizeof in, 0);
        uint8_t cmd = in[OFF_CMD];
        if (n < OFF_DATA || ((in[OFF_TYPE] << 8) | in[OFF_TYPE + 1]) != FRAME_ETHERTYPE || cmd & FRAME_REPLY)
            continue;
        frame_head(out, in + 6, in, cmd | FRAME_REPLY);
        if (cmd == CMD_REG_READ)
        {
            memcpy(out + OFF_SIZE, in + OFF_SIZE, 4);
            put32(out + OFF_SUM, get32(in + OFF_SIZE) == REG_SW_STATUS ? 0x30 : 0);
        }
        else if (cmd == CMD_START)
        {
            size = get32(in + OFF_SIZE);
            free(image);
            image = malloc(size ? size : 1);
            received = sum = 0;
            nextSeq = 1;
            put32(out + OFF_SEQ, nextSeq);
            printf("start: %u bytes\n", size);
            fflush(stdout);
        }
        else if (cmd == CMD_WRITE && image)
        {
            if (get32(in + OFF_SEQ) == nextSeq && received < size)
            {
                uint32_t len = get32(in + OFF_ACK), room = size - received;
                if (len > room)
                    len = room;
                if (len > (uint32_t)(n - OFF_DATA))
                    len = (uint32_t)(n - OFF_DATA);
                memcpy(image + received, in + OFF_DATA, len);
                for (uint32_t i = 0; i < len; i++)
                    sum += in[OFF_DATA + i];
                received += len;
                nextSeq++;
                if (received == size)
                {
                    FILE *f = fopen(argv[2], "wb");
                    if (!f || fwrite(image, 1, size, f) != size || fclose(f))
                        perror(argv[2]);
                    printf("image complete: %s\n", argv[2]);
                    fflush(stdout);
                }
            }
            put32(out + OFF_SUM, sum);
            put32(out + OFF_SEQ, nextSeq);
            put32(out + OFF_ACK, received == size);
        }
        else if (cmd != CMD_ERASE)
            continue;
        send(fd, out, FRAME_MIN, 0);
    }
}
